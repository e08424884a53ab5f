using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI {
	/// <summary>Страница окна настроек плагина.</summary>
	public interface IBasisSettingsControl {
		string ShortName { get; }
		string Name { get; }
		string Description { get; }
		BasicSettings Settings { set; }
		System.Windows.Forms.UserControl Control { get; }
		bool IsReadOnly { get; set; }
		int ImageIndex { get; }
	}
}
