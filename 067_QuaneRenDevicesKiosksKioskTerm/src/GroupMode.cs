namespace QuaneRen.Devices.Kiosks.KioskTerm {
	/// <summary>
	/// Payload of the GroupMode command: set (group mode on) or read (off), numbered from 1 like
	/// the other payload enums.
	/// </summary>
	enum GroupMode {
		SetMode = 1,
		ReadMode
	}
}
