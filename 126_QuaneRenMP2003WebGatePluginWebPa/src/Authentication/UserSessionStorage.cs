using System;
using System.Collections.Generic;
using System.Threading;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication {
	/// <summary>
	/// Сессии пользователей по Guid (куки плагина). Монитор (таймер с периодом TimerPeriod, мс;
	/// без заданного TimerPeriod - раз в секунду) закрывает сессии старше SessionGlobalLifePeriod
	/// и простаивающие дольше SessionUsageLifePeriod; -1 отключает.
	/// </summary>
	public class UserSessionStorage : IUserSessionStorage, IDisposable {
		private readonly object locker = new object();
		private Dictionary<Guid, UserSession> sessions = new Dictionary<Guid, UserSession>();
		private Timer timer;
		private int? timerPeriod;
		private int sessionGlobalLifePeriod = -1;
		private int sessionUsageLifePeriod = -1;

		protected object Locker {
			get { return locker; }
		}

		protected Dictionary<Guid, UserSession> Sessions {
			get { return sessions; }
		}

		public int SessionsCount {
			get { lock(locker) { return sessions.Count; } }
		}

		public int TimerPeriod {
			get { return timerPeriod ?? -1; }
			set { timerPeriod = value; }
		}

		public int SessionGlobalLifePeriod {
			get { return sessionGlobalLifePeriod; }
			set { sessionGlobalLifePeriod = value; }
		}

		public int SessionUsageLifePeriod {
			get { return sessionUsageLifePeriod; }
			set { sessionUsageLifePeriod = value; }
		}

		/// <summary>Новая сессия пользователя (наследники проверяют лицензии и лимиты).</summary>
		protected virtual UserSession CreateNewSession(int userIdentifier) {
			return new UserSession(userIdentifier);
		}

		public UserSession Register(int userIdentifier) {
			lock(locker) {
				UserSession session = CreateNewSession(userIdentifier);
				sessions.Add(session.SessionGuid, session);
				return session;
			}
		}

		public void Unregister(UserSession session) {
			lock(locker) {
				if(sessions.Remove(session.SessionGuid) && !session.WasDisposed) {
					session.Dispose();
				}
			}
		}

		public bool Unregister(int userIdentifier) {
			lock(locker) {
				UserSession session;
				if(!TryGetSession(userIdentifier, out session)) {
					return false;
				}
				Unregister(session);
				return true;
			}
		}

		/// <summary>Сессия по Guid; найденная сессия отмечается как используемая.</summary>
		public bool TryGetSession(Guid sessionGuid, out UserSession session) {
			lock(locker) {
				if(sessions.TryGetValue(sessionGuid, out session)) {
					session.ResetLastUseTime();
					return true;
				}
				return false;
			}
		}

		public bool TryGetSession(int userIdentifier, out UserSession session) {
			lock(locker) {
				foreach(UserSession item in sessions.Values) {
					if(item.UserIdentifier == userIdentifier) {
						session = item;
						return true;
					}
				}
				session = null;
				return false;
			}
		}

		public bool CheckUserSessionByIdentifier(int userIdentifier) {
			UserSession session;
			return TryGetSession(userIdentifier, out session);
		}

		/// <summary>Сессия, простаивающая дольше outOfUsePeriod мс (самая давняя).</summary>
		protected bool TryGetOutOfUseSession(int outOfUsePeriod, out UserSession session) {
			lock(locker) {
				session = null;
				foreach(UserSession item in sessions.Values) {
					if(item.OutOfUseTime.TotalMilliseconds > outOfUsePeriod
						&& (session == null || item.LastUseTime < session.LastUseTime)) {
						session = item;
					}
				}
				return session != null;
			}
		}

		public void StartTimer() {
			StopTimer();
			int period = timerPeriod ?? 1000;
			if(period > 0) {
				timer = new Timer(CheckSessions, null, period, period);
			}
		}

		public void StopTimer() {
			if(timer != null) {
				timer.Dispose();
				timer = null;
			}
		}

		private void CheckSessions(object state) {
			lock(locker) {
				foreach(UserSession session in new List<UserSession>(sessions.Values)) {
					if((sessionGlobalLifePeriod >= 0 && (DateTime.Now - session.AuthenticationTime).TotalMilliseconds > sessionGlobalLifePeriod)
						|| (sessionUsageLifePeriod >= 0 && session.OutOfUseTime.TotalMilliseconds > sessionUsageLifePeriod)) {
						Unregister(session);
					}
				}
			}
		}

		public virtual void Dispose() {
			StopTimer();
		}
	}
}
