using System.Runtime.CompilerServices;
using Entities = QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement
{
	/// <summary>
	/// Объект, содержащий информацию о сессии
	/// </summary>
	public class WorkDayManager
	{
		/// <summary>
		/// Единственный экземпляр регистрационной информации.
		/// </summary>
		static WorkDayManager uniqueInstance;

		PCashProfile profile;

		WorkDay workDay;

		Sess session;
		
		/// <summary>
		/// Конструктор
		/// </summary>
		private WorkDayManager()
		{
		}

		/// <summary>
		/// Получить единственный экземпляр регистрационной информации.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static WorkDayManager GetUniqueInstance()
		{
			// Synchronized on the type, so concurrent first calls still create only one instance.
			if (uniqueInstance == null)
			{
				uniqueInstance = new WorkDayManager();
			}
			return uniqueInstance;
		}

		/// <summary>
		/// Stores the profile only; the work day and session are set through their properties.
		/// </summary>
		public void Init(PCashProfile profile)
		{
			this.profile = profile;
		}

		/// <summary>
		/// Текущая карточка рабочего дня.
		/// </summary>
		public WorkDay WorkDay
		{
			get
			{
				return this.workDay;
			}
			set
			{
				this.workDay = value;
			}
		}

		/// <summary>
		/// Текущая сессия.
		/// </summary>
		public Sess Session
		{
			get
			{
				return this.session;
			}
			set
			{
				this.session = value;
			}
		}

		/// <summary>
		/// Открыта ли текущая карточка рабочего дня
		/// </summary>
		public bool IsWorkDayOpen
		{
			get
			{
				// A null work day counts as not open, as does a closed one.
				return (this.workDay != null) && !this.workDay.IsClosed;
			}
		}

		/// <summary>
		/// Открыта ли текущая сессия
		/// </summary>
		public bool IsSessionOpen
		{
			get
			{
				// A null session counts as not open, as does a closed one.
				return (this.session != null) && !this.session.IsClosed;
			}
		}
	}
}
