using System;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace QuaneRen.POSWebPanels
{
	/// <summary>
	/// Lays controls out left to right, opening a new row after every columnsCount cells.
	/// </summary>
	class MulticolumnTableBuilder : IDisposable
	{
		int columnsCount;
		string widthStyle;
		Table table;
		TableRow currentRow;
		int currentColumnIndex;

		public MulticolumnTableBuilder(int columnsCount)
		{
			this.columnsCount = columnsCount;
			table = new Table();
			table.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, "100%");
			// Integer division: 3 columns give 33% each, 99% in total. A columnsCount of zero
			// throws here.
			int columnWidth = 100 / columnsCount;
			widthStyle = columnWidth.ToString() + "%";
		}

		public Table Table
		{
			get { return table; }
		}

		public void AddControl(Control controlToAdd)
		{
			//В IE первые два дочерних элемента формы - пустой текст и перевод строки.
			//Пропускаем текстовые элементы с пустым текстом или начинающиеся с перевода строки.
			LiteralControl literal = controlToAdd as LiteralControl;
			if (literal != null && (literal.Text.Length < 1 || literal.Text[0] == '\r'))
			{
				return;
			}

			//Если новый ряд, то создаем его
			if (currentRow == null)
			{
				currentRow = new TableRow();
				table.Rows.Add(currentRow);
			}

			//Добавляем ячейку в ряд
			TableCell cell = new TableCell();
			cell.Controls.Add(controlToAdd);
			cell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, widthStyle);
			cell.Attributes.CssStyle.Add(HtmlTextWriterStyle.VerticalAlign, "top");
			currentRow.Cells.Add(cell);

			//Переходим к следующему столбцу
			currentColumnIndex++;

			//Если дошли до конца ряда, начинаем новый ряд
			if (currentColumnIndex == columnsCount)
			{
				// The next control opens a new row. A shorter last row gets no filler cells.
				currentRow = null;
				currentColumnIndex = 0;
			}
		}

		public void Dispose()
		{
			table.Dispose();
		}
	}
}
