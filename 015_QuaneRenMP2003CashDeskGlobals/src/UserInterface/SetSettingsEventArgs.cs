using System;

namespace QuaneRen.MP2003.CashDesk.Globals.UserInterface {
	/// <summary>
	/// Аргументы события перезапуска при изменении параметров.
	/// </summary>
	public class SetSettingsEventArgs: EventArgs {
		/// <summary>
		/// Перезапуск
		/// </summary>
		private bool restart;

		/// <summary>
		/// Инициализация класса.
		/// </summary>
		/// <param name="restart">Перезапуск</param>
		public SetSettingsEventArgs(bool restart) {
			// Restart stays settable so that event handlers can change the request after the event
			// is raised.
			this.restart = restart;
		}
		/// <summary>
		/// Перезапуск.
		/// </summary>
		public bool Restart {
			get {
				return restart;
			}
			set {
				restart = value;
			}
		}
	}
}
