using System.Windows.Forms;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
	/// <summary>
	/// Settings dialog of a service plug-in, which keeps the settings in the host's database.
	/// </summary>
	public interface IServiceSettingsProvider
	{
		DialogResult ShowSettingsDialog(IMPDataBase dataBase, bool isReadonly);

		DialogResult ShowSettingsDialog(bool isReadonly);
	}
}
