namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
	/// <summary>
	/// Интерфейс для вывода сообщений на основной принтер
	/// </summary>
	internal interface IPrimaryPrinterIndicator
	{
		void Clear();

		/// <summary>
		/// RowCount and RowLength give the printer's message area, for fitting text.
		/// </summary>
		int RowCount { get; }

		int RowLength { get; }

		/// <summary>
		/// row selects the output row; the overload without it leaves placement to the
		/// implementation.
		/// </summary>
		void ShowMessage( string message, int row );

		void ShowMessage( string message );
	}
}
