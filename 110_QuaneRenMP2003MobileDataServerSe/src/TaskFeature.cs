using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer
{
	/// <summary>
	/// Дополнительная информация об отчете, приаттачиваемом к письму.
	/// </summary>
	internal class TaskFeature
	{
		/// <summary>
		/// Идентификатор отчета.
		/// </summary>
		private int featureID;
		/// <summary>
		/// Тип периода.
		/// </summary>
		private PeriodKind periodKind;

		#region Поля - включаемые в п-нт валидации
		/// <summary>
		/// Тема письма.
		/// </summary>
		private string subject = string.Empty;
		/// <summary>
		/// Файл с отчетом.
		/// </summary>
		private string fileName = string.Empty;
		/// <summary>
		/// Состояние - вкл./откл.
		/// </summary>
		private bool enabled = true;
		/// <summary>
		/// Номер дня в периоде.
		/// </summary>		
		private int dayNumber = 1;
		/// <summary>
		/// Дата отправки.
		/// </summary>
		private DateTime sendingTime = DateTime.Now;
		/// <summary>
		/// Список адресов получателей.
		/// </summary>
		private List<string> emailList = new List<string>();
		#endregion

		/// <summary>
		/// Создает экземпляр класса <see cref="TaskFeature"/>.
		/// </summary>
		private TaskFeature()
		{
		}

		/// <summary>
		/// Создает экземпляр класса <see cref="TaskFeature"/>.
		/// </summary>
		/// <param name="featureID">ID</param>
		public TaskFeature(int featureID)
		{
			this.featureID = featureID;
		}

		public int FeatureID
		{
			get { return featureID; }
		}

		public string Subject
		{
			get { return subject; }
			set { subject = value; }
		}

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		public List<string> EmailList
		{
			get { return emailList; }
		}

		public string SendTo
		{
			get
			{
				// The addresses are joined with the plugin's separator. An empty list gives an
				// empty string.
				return string.Join(PluginData.MailSeparator, emailList.ToArray());
			}
		}
		
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public string EnabledDesc
		{
			get { return enabled ? CultureStrings.Yes : CultureStrings.No; }
		}

		public PeriodKind PeriodKind
		{
			get { return periodKind; }
			set { periodKind = value; }
		}

		public string PeriodKindDesc
		{
			get { return PluginData.GetPeriodKindDescription(periodKind); }
		}

		public int DayNumber
		{
			get { return dayNumber; }
			set { dayNumber = value; }
		}

		public string DayNumberDesc
		{
			get
			{
				// Day number is interpreted as a weekday for weekly tasks and as a day of the
				// month for monthly tasks. Daily tasks show no day.
				switch(periodKind)
				{
					case PeriodKind.EveryWeek:
						{
							return PluginData.GetDayOfWeekDescription(dayNumber);
						}
					case PeriodKind.EveryMonth:
						{
							return string.Format(CultureStrings.DayOfMonth, dayNumber);
						}
				}

				return string.Empty;
			}
		}

		public DateTime SendingTime
		{
			get { return sendingTime; }
			set { sendingTime = value; }
		}

		public string SendingTimeDesc
		{
			// Only hours and minutes are shown, zero-padded. For example 9:05 appears as "09:05".
			get { return string.Format("{0:00}:{1:00}", SendingTime.Hour, SendingTime.Minute); }
		}

		/// <summary>
		/// Создает клон объекта.
		/// </summary>
		public TaskFeature Clone()
		{
			TaskFeature copy = new TaskFeature();
			this.CloneTo(copy);

			return copy;
		}

		/// <summary>
		/// Копирует свое состояние в объект <paramref name="target"/>.
		/// </summary>
		public void CloneTo(TaskFeature target)
		{
			if(target == null)
			{
				throw new ArgumentNullException("target");
			}

			// The ID is copied too, so copying an edited clone back keeps the task's identity.
			target.featureID = this.featureID;
			target.subject = this.subject;
			target.fileName = this.fileName;
			target.enabled = this.enabled;
			target.periodKind = this.periodKind;
			target.dayNumber = this.dayNumber;
			target.sendingTime = this.sendingTime;

			// A new list is made, so later edits to the target's addresses do not affect the
			// source.
			target.emailList = new List<string>(this.emailList.ToArray());
		}

		/// <summary>
		/// Сравнивает состояние объекта <paramref name="target"/> с собственным состоянием.
		/// </summary>
		public bool EqualsByContent(TaskFeature target)
		{
			if(target == null)
			{
				throw new ArgumentNullException("target");
			}
		
			// Addresses are compared in order, so the same addresses in a different order are
			// treated as different content.
			if( target.emailList.Count != this.emailList.Count )
			{
				return false;
			}

			for( int i = 0; i < target.emailList.Count; i++ )
			{
				if( target.emailList[i] != this.emailList[i] )
				{
					return false;
				}
			}

			return
				target.featureID == this.featureID &&
				target.subject == this.subject &&
				target.fileName == this.fileName &&
				target.enabled == this.enabled &&
				target.periodKind == this.periodKind &&
				target.dayNumber == this.dayNumber &&
				target.sendingTime == this.sendingTime;
		}
	}
}
