using System;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	/// <summary>
	/// Сообщение об ошибке при чистке.
	/// </summary>
	public class CleanerErrorEventArgs : EventArgs
	{
		/// <summary>
		/// Starts as an empty string, so ErrorMsg is never null unless null is passed in.
		/// </summary>
		private string	errorMsg = "";
		public CleanerErrorEventArgs(string errorMsg)
		{
			this.errorMsg = errorMsg;
		}

		/// <summary>
		/// Возвращает текст ошибки.
		/// </summary>
		public string ErrorMsg	{ get { return errorMsg; } }
	}

	/// <summary>
	/// Содержит информацию о процессе чистки - текущее состояние. 
	/// Предназначен для вывода в лог.
	/// Например, "Чистка директории...".
	/// </summary>
	public class CleanerInfoEventArgs : EventArgs
	{
		/// <summary>
		/// An empty message is valid. The cleaner sends an empty one when a table has nothing to
		/// delete, to clear the shown status.
		/// </summary>
		private string	infoMsg = "";

		public CleanerInfoEventArgs(string infoMsg)
		{
			this.infoMsg = infoMsg;
		}

		/// <summary>
		/// Тект с информацией о текущем состоянии чистки.
		/// </summary>
		public string InfoMsg { get { return infoMsg; } }
	}

	/// <summary>
	/// Переходит на ...% в своей зоне.
	/// </summary>
	public class StepProgressEventArgs : EventArgs
	{
		private int step;
		public StepProgressEventArgs(int step)
		{
			this.step = step;
		}

		public int Step { get { return step; } }
	}

	/// <summary>
	/// Starts a new progress range with a step and a maximum. The windowed cleaner sets the maximum
	/// to the record count, which can be large.
	/// </summary>
	public class InitProgressEventArgs : EventArgs
	{
		private int step;
		private int maxPos;
		public InitProgressEventArgs(int step, int maxPos)
		{
			this.step = step;
			this.maxPos = maxPos;
		}

		public int Step { get { return step; } }
		public int MaxPos { get { return maxPos; } }

	}

	/// <summary>
	/// A flag that tells the receiver whether the progress display should be shown.
	/// </summary>
	public class ShowProgressEventArgs : EventArgs
	{
		private bool show;
		public ShowProgressEventArgs(bool show)
		{
			this.show = show;
		}
		public bool Show { get { return show; } }
	}
}
