using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication {
	/// <summary>Хранилище сессий пользователей плагина.</summary>
	public interface IUserSessionStorage {
		UserSession Register(int userIdentifier);
		void Unregister(UserSession session);
		bool Unregister(int userIdentifier);
		bool TryGetSession(Guid sessionGuid, out UserSession session);
		bool TryGetSession(int userIdentifier, out UserSession session);
		bool CheckUserSessionByIdentifier(int userIdentifier);
	}
}
