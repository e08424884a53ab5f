/*
 * Builds the body band of a cheque template. Positions added to the band are sorted into named
 * groups, and each group keeps item rows apart from summary rows. At print time every group is
 * expanded into a flat run of child rows, and the band height is set from the resulting row count.
 * The grouped list is the state shared by adding, printing and persistence. Scalar settings are
 * saved as keyed values and the whole group list as one binary value, so AddPositionInternal must
 * fill the groups before PrepareItemForPrint or SaveState can use them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using QuaneRen.Globals.PrintService.Templates.Cheque.Components;
using QuaneRen.Globals.PrintService.Templates.Cheque.Positions;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
	[TemplateEditorComponent]
	public sealed class ChequeBody : ChequeBaseTemplateBand
	{
		/// <summary>
		/// Groups keep the order in which their first position arrived. FindGroupItem matches names
		/// case-sensitively, so names that differ only in case form separate groups. The list is
		/// written and read as a whole by SaveItemPositions and LoadItemPositions.
		/// </summary>
		private List<GroupItem> chequeItemPositions;

		private char separatorLineChar;
		private int indent;
		private bool printPrice;
		private bool printWorth;
		private int quantityLength;
		private int priceLength;
		private int worthLength;
		private bool printHeader;
		private int bellsCount;
		private bool prinatSummaryPosition;

		public ChequeBody()
			: base(false)
		{
			// The defaults below give the summary sort keys Sum 0 (left at its default), Discount
			// 1 and Total 2, so summaries print as sum, discount, total. Height starts at 6 rows
			// until PrepareItemForPrint resizes it; width is kept.
			chequeItemPositions = new List<GroupItem>();
			discountSumIndex = 1;
			totalSumIndex = 2;
			SeparatorLineChar = '-';
			printWorth = true;
			printPrice = true;
			printHeader = true;
			bellsCount = 0;
			prinatSummaryPosition = true;
			QuantityLength = 6;
			priceLength = 8;
			worthLength = 7;
			TextSize = new Size(TextSize.Width, 6);
		}

		/// <summary>
		/// BinaryFormatter stores this type's private fields by name, so renaming or retyping them
		/// affects reading templates saved earlier.
		/// </summary>
		[Serializable]
		private class GroupItem
		{
			/// <summary>
			/// An empty name marks the ungrouped bucket; PrepareItemForPrint prints no title line
			/// for it.
			/// </summary>
			private string groupName = "";
			private List<ChequeBasePosition> itemsList = new List<ChequeBasePosition>();
			private List<ChequeSummaryReceiptPosition> summaryList = new List<ChequeSummaryReceiptPosition>();

			public GroupItem(string groupName)
			{
				this.groupName = groupName;
			}

			public string GroupName
			{
				get { return groupName; }
			}

			public List<ChequeBasePosition> ItemsList
			{
				get { return itemsList; }
			}

			public List<ChequeSummaryReceiptPosition> SummaryList
			{
				get { return summaryList; }
			}
		}

		public override IToolboxItem ToolboxItem
		{
			get { return new ToolboxItem(CultureStrings.ChequeBodyTemplateBand, "ChequeBody", new TemplateGroup(ComponentType.Band), () => new ChequeBody()); }
		}

		/// <summary>
		/// Always false, so this band reports that it cannot be removed.
		/// </summary>
		public override bool EnabelRemove()
		{
			return false;
		}

		[TemplatePropertyName("Символ разделитель")]
		public char SeparatorLineChar
		{
			get { return separatorLineChar; }
			set { separatorLineChar = value; }
		}

		[TemplatePropertyName("Отступ, символов")]
		public int Indent
		{
			get { return indent; }
			// Negative values throw. Only a real change raises OnRefreshNeeded, which none of the
			// other setters do. The value reaches string positions only when they are added, and
			// DrawItem uses it for the guide line.
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				if (indent == value)
					return;
				indent = value;
				OnRefreshNeeded(new EventArgs());
			}
		}

		[TemplatePropertyName("Длина поля Количество")]
		public int QuantityLength
		{
			get { return quantityLength; }
			// Rejects negatives. Existing receipt positions keep the length copied to them when
			// they were added, while the column header built at print time uses the current value.
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				if (value == quantityLength)
					return;
				quantityLength = value;
			}
		}

		[TemplatePropertyName("Длина поля Цены")]
		public int PriceLength
		{
			get { return priceLength; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				if (value == priceLength)
					return;
				priceLength = value;
			}
		}

		[TemplatePropertyName("Длина поля Стоимости")]
		public int WorthLength
		{
			get { return worthLength; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				if (value == worthLength)
					return;
				worthLength = value;
			}
		}

		[TemplatePropertyName("Печать поля Цена")]
		public bool PrintPrice
		{
			get { return printPrice; }
			set
			{
				if (printPrice == value)
					return;
				printPrice = value;
			}
		}

		[TemplatePropertyName("Печать поля Стоимости")]
		public bool PrintWorth
		{
			get { return printWorth; }
			set
			{
				if (printWorth == value)
					return;
				printWorth = value;
			}
		}

		[TemplatePropertyName("Печать заголовка фактуры")]
		public bool PrintHeader
		{
			get { return printHeader; }
			set
			{
				if (printHeader == value)
					return;
				printHeader = value;
			}
		}

		[TemplatePropertyName("Печать общей суммы")]
		public bool PrintSummaryPosition
		{
			get { return prinatSummaryPosition; }
			set
			{
				if (prinatSummaryPosition == value)
					return;
				prinatSummaryPosition = value;
			}
		}

		[TemplatePropertyName("Количество звонков")]
		public int BellsCount
		{
			get { return bellsCount; }
			// No range check; this value is only stored and persisted here.
			set
			{
				if (bellsCount == value)
					return;
				bellsCount = value;
			}
		}

		private FontSizeType sumFontSizeType;
		[TemplatePropertyName("Шрифт суммы")]
		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
		public FontSizeType SumFontSizeType
		{
			get { return sumFontSizeType; }
			set { sumFontSizeType = value; }
		}

		private FontSizeType discountFontSizeType;
		[TemplatePropertyName("Шрифт скидки")]
		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
		public FontSizeType DiscountFontSizeType
		{
			get { return discountFontSizeType; }
			set { discountFontSizeType = value; }
		}

		private FontSizeType totalFontSizeType;
		[TemplatePropertyName("Шрифт итога")]
		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
		public FontSizeType TotalFontSizeType
		{
			get { return totalFontSizeType; }
			set { totalFontSizeType = value; }
		}
		
		private FontSizeType headerFontSizeType;
		[TemplatePropertyName("Шрифт заголовка")]
		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
		public FontSizeType HeaderFontSizeType
		{
			get { return headerFontSizeType; }
			set { headerFontSizeType = value; }
		}

		/// <summary>
		/// Sort key for sum summaries, used through GetSummaryPositionIndex; lower keys print
		/// first.
		/// </summary>
		int sumIndex;
		[TemplatePropertyName("Индекс поля суммы")]
		public int SumIndex
		{
			get { return sumIndex; }
			set { sumIndex = value; }
		}

		int discountSumIndex;
		[TemplatePropertyName("Индекс поля скидки")]
		public int DiscountSumIndex
		{
			get { return discountSumIndex; }
			set { discountSumIndex = value; }
		}

		int totalSumIndex;
		[TemplatePropertyName("Индекс поля итога")]
		public int TotalSumIndex
		{
			get { return totalSumIndex; }
			set { totalSumIndex = value; }
		}

		/// <summary>
		/// Maps a summary type to its configured sort key, e.g. with the defaults Discount returns
		/// 1. Any other enum value throws ArgumentException, which would abort the sort in
		/// PrepareItemForPrint.
		/// </summary>
		private int GetSummaryPositionIndex(ReceiptSummaryPositionType summaryPositionType)
		{
			switch (summaryPositionType)
			{
				case ReceiptSummaryPositionType.Discount:
					return DiscountSumIndex;
				case ReceiptSummaryPositionType.Sum:
					return SumIndex;
				case ReceiptSummaryPositionType.Total:
					return TotalSumIndex;
				default:
					throw new ArgumentException("Unknown summaryPositionType: " + summaryPositionType.ToString());
			}
		}

		/// <summary>
		/// Appends, for each group: an optional title, an optional column header, a separator, the
		/// items, a separator, the sorted summaries, and a blank line between groups. For example,
		/// one named group with two items and two summaries, header on and '-' separators, yields 8
		/// rows.
		/// </summary>
		public override void PrepareItemForPrint(TemplatePrintInfo.FontRatio fontRatio)
		{
			for (int i = 0; i < chequeItemPositions.Count; i++)
			{
				GroupItem currentGroupItem = chequeItemPositions[i];
				// Summary fonts are taken from the band settings here, at print time, so editing
				// the font properties affects summaries added earlier.
				for (int j = 0; j < currentGroupItem.SummaryList.Count; j++)
				{
					if (currentGroupItem.SummaryList[j].PositionType == ReceiptSummaryPositionType.Discount)
						currentGroupItem.SummaryList[j].FontSizeType = DiscountFontSizeType;
					if (currentGroupItem.SummaryList[j].PositionType == ReceiptSummaryPositionType.Sum)
						currentGroupItem.SummaryList[j].FontSizeType = SumFontSizeType;
					if (currentGroupItem.SummaryList[j].PositionType == ReceiptSummaryPositionType.Total)
						currentGroupItem.SummaryList[j].FontSizeType = TotalFontSizeType;
				}
				// Orders summaries by ascending configured index. List.Sort is not stable, so
				// summaries with equal indexes may come out in either order.
				currentGroupItem.SummaryList.Sort(
					delegate(ChequeSummaryReceiptPosition x, ChequeSummaryReceiptPosition y)
					{
						return GetSummaryPositionIndex(x.PositionType) - GetSummaryPositionIndex(y.PositionType);
					});
				if (currentGroupItem.GroupName.Length > 0)
				{
					ChequeStringPosition groupPosition = new ChequeStringPosition(currentGroupItem.GroupName);
					AddPositionInternalBase(groupPosition);
				}
				if (PrintHeader)
				{
					ChequeColumnNamesPosition columnNames = new ChequeColumnNamesPosition();
					columnNames.FontSizeType = HeaderFontSizeType;
					columnNames.PriceLength = PriceLength;
					columnNames.PrintPrice = PrintPrice;
					columnNames.PrintWorth = PrintWorth;
					columnNames.QuantityLength = QuantityLength;
					columnNames.WorthLength = WorthLength;
					AddPositionInternalBase(columnNames);
				}
				// A '\0' separator character turns off both separator lines. Otherwise the line
				// repeats the character across the band width in characters.
				if (SeparatorLineChar != '\0')
				{
					ChequeStringPosition separator = new ChequeStringPosition(new string(SeparatorLineChar, TextSize.Width));
					AddPositionInternalBase(separator);
				}
				foreach (ChequeBasePosition item in currentGroupItem.ItemsList)
				{
					AddPositionInternalBase(item);
				}
				if (SeparatorLineChar != '\0')
				{
					ChequeStringPosition separator = new ChequeStringPosition(new string(SeparatorLineChar, TextSize.Width));
					AddPositionInternalBase(separator);
				}
				// Summaries were already dropped at add time when this flag was off. Checking it
				// again here also hides summaries loaded from a saved blob.
				if (PrintSummaryPosition)
				{
					foreach (ChequeBasePosition item in currentGroupItem.SummaryList)
					{
						AddPositionInternalBase(item);
					}
				}
				// Puts a blank spacer only between groups, not after the last one.
				if (i < (chequeItemPositions.Count - 1))
				{
					AddPositionInternalBase(new ChequeStringPosition(""));
				}
			}
			// Sets the band height to one more than the number of child rows now present.
			TextSize = new Size(TextSize.Width, Childs.Count + 1);
			base.PrepareItemForPrint(fontRatio);
		}

		internal override ChequePart BandType
		{
			get { return ChequePart.Body; }
		}

		/// <summary>
		/// Indent is stored under the key "BodyIndent", and font sizes are stored as their integer
		/// enum values. The group count is written before the blob because LoadState reads the blob
		/// only when that count is positive.
		/// </summary>
		protected override void SaveState(Globals.XmlIniFile file)
		{
			base.SaveState(file);
			file.WriteChar("SeparatorLineChar", SeparatorLineChar);
			file.WriteInt32("BodyIndent", Indent);
			file.WriteBool("PrintPrice", PrintPrice);
			file.WriteBool("PrintWorth", PrintWorth);
			file.WriteInt32("QuantityLength", QuantityLength);
			file.WriteInt32("PriceLength", PriceLength);
			file.WriteInt32("WorthLength", WorthLength);
			file.WriteBool("PrintHeader", PrintHeader);
			file.WriteBool("PrintSummaryPosition", PrintSummaryPosition);
			file.WriteInt32("BellsCount", BellsCount);
			file.WriteInt32("HeaderFontSize", (int)HeaderFontSizeType);
			file.WriteInt32("SumFontSize", (int)SumFontSizeType);
			file.WriteInt32("TotalFontSize", (int)TotalFontSizeType);
			file.WriteInt32("DiscountFontSize", (int)DiscountFontSizeType);
			file.WriteInt32("SumIndex", SumIndex);
			file.WriteInt32("DiscountSumIndex", DiscountSumIndex);
			file.WriteInt32("TotalSumIndex", TotalSumIndex);
			file.WriteInt32("SummaryReceiptPositionCount", chequeItemPositions.Count);
			SaveItemPositions(file, "SummaryReceiptPosition");
		}

		/// <summary>
		/// Each read passes the current value as its default, so keys missing from the file keep
		/// the constructor defaults. Values go through the property setters, so a negative stored
		/// length or indent throws here.
		/// </summary>
		protected override void LoadState(Globals.XmlIniFile file, TemplateItemFactory factory)
		{
			base.LoadState(file, factory);
			SeparatorLineChar = file.ReadChar("SeparatorLineChar", SeparatorLineChar);
			Indent = file.ReadInt32("BodyIndent", Indent);
			PrintPrice = file.ReadBool("PrintPrice", PrintPrice);
			PrintWorth = file.ReadBool("PrintWorth", PrintWorth);
			QuantityLength = file.ReadInt32("QuantityLength", QuantityLength);
			PriceLength = file.ReadInt32("PriceLength", PriceLength);
			WorthLength = file.ReadInt32("WorthLength", WorthLength);
			PrintHeader = file.ReadBool("PrintHeader", PrintHeader);
			PrintSummaryPosition = file.ReadBool("PrintSummaryPosition", PrintSummaryPosition);
			BellsCount = file.ReadInt32("BellsCount", BellsCount);
			HeaderFontSizeType = (FontSizeType)file.ReadInt32("HeaderFontSize", (int)HeaderFontSizeType);
			SumFontSizeType = (FontSizeType)file.ReadInt32("SumFontSize", (int)SumFontSizeType);
			TotalFontSizeType = (FontSizeType)file.ReadInt32("TotalFontSize", (int)TotalFontSizeType);
			DiscountFontSizeType = (FontSizeType)file.ReadInt32("DiscountFontSize", (int)DiscountFontSizeType);
			SumIndex = file.ReadInt32("SumIndex", SumIndex);
			DiscountSumIndex = file.ReadInt32("DiscountSumIndex", DiscountSumIndex);
			TotalSumIndex = file.ReadInt32("TotalSumIndex", TotalSumIndex);
			// A missing or zero count leaves an empty group list even if a blob is present.
			if (file.ReadInt32("SummaryReceiptPositionCount", 0) > 0)
				LoadItemPositions(file, "SummaryReceiptPosition");
			else
				chequeItemPositions = new List<GroupItem>();
		}

		/// <summary>
		/// While ChequeBodyTemplate.CalculateItemPosition lays out the children, intersection is
		/// temporarily allowed. The previous AllowIntersect value is then restored.
		/// </summary>
		protected override void OnChildAdded(ChildEventArgs args)
		{
			base.OnChildAdded(args);
			bool needSave = AllowIntersect;
			AllowIntersect = true;
			ChequeBodyTemplate.CalculateItemPosition(this);
			AllowIntersect = needSave;
		}

		/// <summary>
		/// When Indent is non-zero, draws a light-gray vertical guide at Indent character widths
		/// from the left edge, across the full pixel height. For example, indent 3 with 8-pixel
		/// characters draws at x = 24.
		/// </summary>
		protected override void DrawItem(Graphics g)
		{
			base.DrawItem(g);
			if (Indent == 0)
				return;
			g.DrawLine(new Pen(new SolidBrush(Color.LightGray)), new System.Drawing.Point(CharSize.Width * Indent, 0), new System.Drawing.Point(CharSize.Width * Indent, PixelSize.Height));
		}

		/// <summary>
		/// Routes each added position into its group instead of the child list. The three casts are
		/// independent, so one position can receive both the indent and the column settings.
		/// </summary>
		protected override void AddPositionInternal(ChequeBasePosition position, AddToChildsDelegate addDelegate)
		{
			ChequeSummaryReceiptPosition summaryPosition = position as ChequeSummaryReceiptPosition;
			ChequeBaseReceiptPosition receiptPosition = position as ChequeBaseReceiptPosition;
			ChequeBaseStringPosition stringPosition = position as ChequeBaseStringPosition;
			if (stringPosition != null)
				stringPosition.Indent = Indent;
			if (receiptPosition != null)
			{
				receiptPosition.PriceLength = PriceLength;
				receiptPosition.PrintPrice = PrintPrice;
				receiptPosition.PrintWorth = PrintWorth;
				receiptPosition.QuantityLength = QuantityLength;
				receiptPosition.WorthLength = WorthLength;
			}
			// Every non-summary position is stored under its group name, and the group is created
			// on first use.
			if (summaryPosition == null)
			{
				GroupItem groupItem = FindGroupItem(position.GroupName);
				if (groupItem == null)
				{
					groupItem = new GroupItem(position.GroupName);
					chequeItemPositions.Add(groupItem);
				}
				groupItem.ItemsList.Add(position);
			}
			else
			{
				// With summary printing off, summary positions are ignored without any error.
				if (PrintSummaryPosition)
				{
					GroupItem groupItem = FindGroupItem(position.GroupName);
					if (groupItem == null)
					{
						groupItem = new GroupItem(position.GroupName);
						chequeItemPositions.Add(groupItem);
					}
					// A group may hold only one summary of each type; a second one throws
					// ChequeTemplateException.
					foreach (ChequeSummaryReceiptPosition item in groupItem.SummaryList)
					{
						if (item.PositionType == summaryPosition.PositionType)
							throw new ChequeTemplateException(CultureStrings.SummaryFieldAlredyAdded);
					}
					groupItem.SummaryList.Add(summaryPosition);
				}
			}
		}

		/// <summary>
		/// Linear search using a case-sensitive string.Compare; returns null when no group has the
		/// name.
		/// </summary>
		private GroupItem FindGroupItem(string groupName)
		{
			foreach (GroupItem item in chequeItemPositions)
			{
				if (string.Compare(groupName, item.GroupName, false) == 0) return item;
			}
			return null;
		}

		/// <summary>
		/// Calls the base implementation directly, not the override, so generated rows go straight
		/// into Childs and are not regrouped into chequeItemPositions.
		/// </summary>
		private void AddPositionInternalBase(ChequeBasePosition position)
		{
			base.AddPositionInternal(position, delegate(TemplateItem item) { Childs.Add(item); });
		}

		/// <summary>
		/// Serializes the whole group list, including every stored position, into one binary value
		/// under the given key.
		/// </summary>
		private void SaveItemPositions(Globals.XmlIniFile iniFile, string key)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			System.IO.MemoryStream stream = new System.IO.MemoryStream();
			try
			{
				formatter.Serialize(stream, chequeItemPositions);
				iniFile.WriteBinary(key, stream.ToArray());
			}
			finally
			{
				stream.Dispose();
			}

		}

		/// <summary>
		/// A missing binary value resets to an empty list. Otherwise the list is deserialized with
		/// SerializedGraphBinder set as the formatter's binder for List&lt;GroupItem&gt;, and it
		/// replaces the current groups.
		/// </summary>
		private void LoadItemPositions(Globals.XmlIniFile iniFile, string key)
		{
			byte[] data = iniFile.ReadBinary(key, null);
			if (data == null)
			{
				chequeItemPositions = new List<GroupItem>();
				return;
			}
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Binder = new SerializedGraphBinder(typeof(List<GroupItem>));
			System.IO.MemoryStream stream = new System.IO.MemoryStream(data);
			try
			{
				chequeItemPositions = (formatter.Deserialize(stream) as List<GroupItem>);
			}
			finally
			{
				stream.Dispose();
			}
		}
	}
}
