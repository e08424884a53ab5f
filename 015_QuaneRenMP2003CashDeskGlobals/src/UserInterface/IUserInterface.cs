/*
 * A cash desk front end is prepared by InitGUI and run by Start, and it exposes its main form. It
 * takes data sync info and raises events for closing and for settings.
 */
using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.Globals.UserInterface
{

	public interface IUserInterface
	{
		event GUIClosedEventHandler GUIClosed;

		string GUIName {get;}
		event SetSettingsEventHandler SetSettings;
		void Start();
		void InitGUI();
		Form MainGUIForm {get;}
		void SetDataSyncInfo(DataSyncInfo info);
	}

    public delegate void SetSettingsEventHandler(object sender, SetSettingsEventArgs e);
    public delegate void GUIClosedEventHandler(object sender, EventArgs e);

}
