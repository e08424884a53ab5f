/*
 * Shows the progress of a DBCleaner run in a borderless window and relays the cleaner's finish,
 * error and abort outcomes to its own subscribers. The constructor subscribes to the cleaner's
 * events, which may arrive on another thread. Every progress handler first records its data in
 * infoData and touches controls only while the form is visible, marshalling the change to the UI
 * thread with Invoke. When the form becomes visible again, VisibleChanged rebuilds the label and
 * progress bar from infoData. Execute starts a run, Abort or the button stops it, and Exit
 * detaches the handlers and sets closeWindow so the close is no longer cancelled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DBManager.Cleaner.Forms
{
	/// <summary>
	/// Форма отображения хода очистки базы данных.
	/// </summary>
	public class CleanerProgressForm : System.Windows.Forms.Form
	{
		#region Private members
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Cleaner whose events drive this form; IsRunning, Abort and the abort button all query or
		/// stop this same instance.
		/// </summary>
		private DBCleaner				dbCleaner;
		
		/// <summary>
		/// Backing delegates for the public events; the finished and error delegates are raised
		/// from within the cleaner's event handlers, on whatever thread raised those.
		/// </summary>
		private CleaningFinishedEventHandler	cleaningFinishedEvent;
		private CleaningErrorEventHandler		cleaningErrorEvent;
		private CleaningAbortedEventHandler		cleaningAbortedEvent;
		/// <summary>
		/// Reset by Execute and set by the error handler, so HadError describes only the latest
		/// run.
		/// </summary>
		private bool							hadError = false;
		private System.Windows.Forms.Panel		panel1;
		private System.Windows.Forms.PictureBox	pictureBox1;
		private System.Windows.Forms.Label		ctlMessage;
		private System.Windows.Forms.Button		btnAbort;
		private System.Windows.Forms.ProgressBar	progressBar;
		#endregion
		#region Structure InfoData
		/// <summary>
		/// Данные о прогрессе удаления, профиля и др.
		/// сохранить в случае свертывания формы
		/// и восстановить их при развертывании формы.
		/// </summary>
		private struct InfoData
		{
			/// <summary>
			/// Snapshot of label text and progress state that is kept current while the form is
			/// hidden and restored in VisibleChanged.
			/// </summary>
			public InfoData(string infoMsg, int step, int maxValue, int value, bool showProgressBar)
			{
				this.infoMsg		= infoMsg;
				this.step			= step;
				this.maxValue		= maxValue;
				this.value			= value;
				this.showProgressBar= showProgressBar;
			}
			public	string	infoMsg;
			public	int		step;
			public	int		maxValue;
			public	int		value;
			public	bool	showProgressBar;
		};
		#endregion
		#region Events processing by dbCleaner
		/// <summary>
		/// Метод, с которого начинается отображение информации о текущем действии.
		/// Запускается в информационном потоке (инициаторе этих действий).
		/// </summary>
		private delegate void InfoEventHandler(string info);
		/// <summary>
		/// Метод отображения текущего действия.
		/// Этот метод должен запускаться асинхронно, т.к. он вызывается из информационного потока
		/// и сам вызывает метод OnBaseCleaningInfo(string info) синхронизированно со своим потоком.
		/// </summary>
		/// <param name="info">Синхронизированный вызов метода</param>
		private void OnBaseCleaningInfoAsync(string info)
		{
			// Invoke blocks the calling worker thread until the UI thread has run the string
			// overload that updates the label.
			InfoEventHandler method = new InfoEventHandler(this.OnBaseCleaningInfo);
			this.Invoke(method, new object[]{info});
		}
		/// <summary>
		/// Выполнении отображения информации о текущем действии.
		/// Метод сам синхронизируется со своим потоком.
		/// </summary>
		/// <param name="info">Синхронизированный вызов метода</param>
		private void OnBaseCleaningInfo(string info)
		{
			// Skipping an identical assignment avoids repainting the label for repeated messages.
			if (ctlMessage.Text != info)
				ctlMessage.Text = info;
		}
		/// <summary>
		/// Информация о действии, производимом dbCleaner от события OnBaseCleaningInfo.
		/// </summary>
		/// <param name="sender">Источник события</param>
		/// <param name="args">Аргументы источнику</param>
		private void OnBaseCleaningInfo(object sender, CleanerInfoEventArgs args)
		{
			// The message is stored before the visibility check so a hidden form still shows the
			// latest message once it is shown again.
			infoData.infoMsg = args.InfoMsg;
			if (!this.Visible) 
				return;
			// BeginInvoke runs OnBaseCleaningInfoAsync on a thread-pool thread, so the cleaner's
			// thread does not wait for the UI; that pool thread then waits on Invoke instead.
			InfoEventHandler ieh = new InfoEventHandler(this.OnBaseCleaningInfoAsync);
			ieh.BeginInvoke(args.InfoMsg, null, null);
		}

		/// <summary>
		/// Метод отображения прогрессора.
		/// </summary>
		/// <param name="step">Шаг изменения прогрессора.</param>
		/// <param name="maxPos">Максимальное значение прогрессора.</param>
		private delegate void InitProgressEventHandler(int step, int maxPos);
		/// <summary>
		/// Инициализация параметров прогрессора.
		/// </summary>
		/// <param name="sender">Источник события</param>
		/// <param name="args">Аргументы источнику</param>
		private void OnInitProgress(object sender, InitProgressEventArgs args)
		{
			// A new progress range always restarts the stored position at zero.
			infoData.value		= 0;
			infoData.step		= args.Step;
			infoData.maxValue	= args.MaxPos;
			if (!this.Visible) 
				return;
			InitProgressEventHandler iph = new InitProgressEventHandler(this.InitProgressBar);
			// Unlike the info message, this call is synchronous: the cleaner's thread waits until
			// the UI thread has applied the new step and maximum.
			this.Invoke(iph, new object[]{args.Step, args.MaxPos});
		}
		/// <summary>
		/// Метод шага прогрессора.
		/// </summary>
		/// <param name="value">Шаг прогрессора.</param>
		private delegate void StepProgressEventHandler(int value);
		/// <summary>
		/// Обработка события запроса шага прогрессора.
		/// </summary>
		/// <param name="sender">Источник события</param>
		/// <param name="args">Аргументы источнику</param>
		private void OnStepProgress(object sender, StepProgressEventArgs args)
		{
			// The stored position grows even while the form is hidden and can pass maxValue;
			// VisibleChanged clamps it.
			infoData.value += args.Step;
			if (!this.Visible) 
				return;
			StepProgressEventHandler sph = new StepProgressEventHandler(this.StepProgressBar);
			// The one-argument delegate binds to the StepProgressBar(int) overload, so the bar
			// advances by args.Step rather than by one.
			this.Invoke(sph, new object[]{args.Step});
		}
		/// <summary>
		/// Метод способа отображения прогрессора.
		/// </summary>
		/// <param name="show">Флаг отображения прогрессора.</param>
		private delegate void ShowProgressEventHandler(bool show);
		/// <summary>
		/// Обработка события отображения способа прогрессора.
		/// </summary>
		/// <param name="sender">Источник события</param>
		/// <param name="args">Аргументы источнику</param>
		private void OnShowProgress(object sender, ShowProgressEventArgs args)
		{
			// Stored first so the bar's visibility is restored correctly if the form is shown
			// later.
			infoData.showProgressBar = args.Show;
			if (!this.Visible) 
				return;
			ShowProgressEventHandler sph = new ShowProgressEventHandler(this.ShowProgressBar);
			this.Invoke(sph, new object[]{args.Show});
		}
		/// <summary>
		/// Установка/снятие способа отображения прогрессора удаления.
		/// </summary>
		/// <param name="show">Флаг установки способа отображения.</param>
		private void ShowProgressBar(bool show)
		{
			progressBar.Visible = show;
		}
		private void InitProgressBar(int step, int maxPos)
		{
			// Value is reset last, after the new Maximum is in place, so it is always within
			// range.
			progressBar.Step	= step;
			progressBar.Maximum = maxPos;
			progressBar.Value	= 0;
		}
		/// <summary>
		/// Convenience overload that advances the bar by exactly one.
		/// </summary>
		private void StepProgressBar()
		{
			StepProgressBar(1);
		}
		private void StepProgressBar(int value)
		{
			// Clamps instead of overflowing, because ProgressBar rejects a Value above Maximum;
			// e.g. Value 98, Maximum 100, step 5 gives 103, so Value becomes 100.
			if (progressBar.Value + value > progressBar.Maximum) 
				progressBar.Value = progressBar.Maximum;
			else
				progressBar.Value += value;
		}

		/// <summary>
		/// Registering a cleaner events.
		/// </summary>
		private void Register()
		{
			// Подключение событий очистки.
			dbCleaner.BaseCleaningFinished	+= new BaseCleaningFinishedEventHandler(this.OnBaseCleaningFinished);
			dbCleaner.ErrorBaseCleaning		+= new ErrorBaseCleaningEventHandler(this.OnBaseCleaningError);
			dbCleaner.InfoBaseCleaning		+= new InfoBaseCleaningEventHandler(this.OnBaseCleaningInfo);
			// Подключение событий прогрессора.
			dbCleaner.InitProgress			+= new QuaneRen.MP2003.DBManager.Cleaner.InitProgressEventHandler (this.OnInitProgress);
			// The fully qualified names select the cleaner namespace's delegate types, not the
			// form's private nested delegates of the same name.
			dbCleaner.StepProgress			+= new QuaneRen.MP2003.DBManager.Cleaner.StepProgressEventHandler (this.OnStepProgress);
			dbCleaner.ShowProgress			+= new QuaneRen.MP2003.DBManager.Cleaner.ShowProgressEventHandler(this.OnShowProgress);
		}

		/// <summary>
		/// Unregistering a cleaner events.
		/// </summary>
		private void Unregister()
		{
			// Отключение событий очистки.
			dbCleaner.BaseCleaningFinished	-= new BaseCleaningFinishedEventHandler(this.OnBaseCleaningFinished);
			// Removing a freshly created delegate works because delegates compare equal by target
			// and method.
			dbCleaner.ErrorBaseCleaning		-= new ErrorBaseCleaningEventHandler(this.OnBaseCleaningError);
			dbCleaner.InfoBaseCleaning		-= new InfoBaseCleaningEventHandler(this.OnBaseCleaningInfo);
			// Отключение событий прогрессора.
			dbCleaner.InitProgress			-= new QuaneRen.MP2003.DBManager.Cleaner.InitProgressEventHandler (this.OnInitProgress);
			dbCleaner.StepProgress			-= new QuaneRen.MP2003.DBManager.Cleaner.StepProgressEventHandler (this.OnStepProgress);
			dbCleaner.ShowProgress			-= new QuaneRen.MP2003.DBManager.Cleaner.ShowProgressEventHandler(this.OnShowProgress);
		}

		/// <summary>
		/// Raised on the UI thread from the abort button after the cleaner has stopped.
		/// </summary>
		private void SendCleaningAbortedMsg()
		{
			if (cleaningAbortedEvent != null) 
				cleaningAbortedEvent(this, EventArgs.Empty);
		}
		#endregion
		#region Constructor
		/// <summary>
		/// Subscribing in the constructor means events are already connected before Execute is
		/// called; infoData starts with step 1, maximum 1, position 0 and the bar shown.
		/// </summary>
		public CleanerProgressForm(DBCleaner dbCleaner)
		{
			InitializeComponent();

			this.dbCleaner = dbCleaner;
			this.infoData = new InfoData("", 1, 1, 0, true);
			Register();
		}
		#endregion
		#region Destructor
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CleanerProgressForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ctlMessage = new System.Windows.Forms.Label();
			this.btnAbort = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.progressBar,
																				 this.pictureBox1,
																				 this.ctlMessage,
																				 this.btnAbort});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(367, 117);
			this.panel1.TabIndex = 0;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(3, 64);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(359, 15);
			this.progressBar.Step = 1;
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar.TabIndex = 7;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(3, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			// 
			// ctlMessage
			// 
			this.ctlMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic), System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ctlMessage.Location = new System.Drawing.Point(51, 10);
			this.ctlMessage.Name = "ctlMessage";
			this.ctlMessage.Size = new System.Drawing.Size(303, 32);
			this.ctlMessage.TabIndex = 5;
			this.ctlMessage.Text = "Видаляються застарілі записи...";
			this.ctlMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnAbort
			// 
			this.btnAbort.Location = new System.Drawing.Point(145, 89);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(75, 23);
			this.btnAbort.TabIndex = 4;
			this.btnAbort.Text = "Зупинити";
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// CleanerProgressForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(367, 117);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CleanerProgressForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Видалення застарілих записів...";
			this.VisibleChanged += new System.EventHandler(this.CleanerProgressForm_VisibleChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CleanerProgressForm_FormClosing);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		/// <summary>
		/// Custom accessors store subscribers in the private delegate fields that the handlers test
		/// for null before raising.
		/// </summary>
		public event CleaningFinishedEventHandler CleaningFinished
		{ 
			add{cleaningFinishedEvent +=value;} 
			remove{cleaningFinishedEvent-=value;} 
		}
		public event CleaningErrorEventHandler CleaningError
		{ 
			add{cleaningErrorEvent +=value;} 
			remove{cleaningErrorEvent-=value;} 
		}
		public event CleaningAbortedEventHandler CleaningAborted
		{ 
			add{cleaningAbortedEvent +=value;} 
			remove{cleaningAbortedEvent-=value;} 
		}
		#region Overrides
		#region Event CleaningAborted
		public delegate void CleaningAbortedEventHandler(object sender, EventArgs args);
		#endregion
		#region Event CleaningFinished
		public delegate void CleaningFinishedEventHandler(object sender, EventArgs args);
		/// <summary>
		/// Source of events for Base cleaning process
		/// </summary>
		private void OnBaseCleaningFinished(object sender, EventArgs args)
		{
			// Hiding is marshalled to the UI thread only if the form is visible; subscribers are
			// then notified on the thread that raised the cleaner's event.
			if (this.Visible)
			{
				MethodInvoker hide = new MethodInvoker(this.Hide);
				this.Invoke(hide);
			}
			if (cleaningFinishedEvent != null) 
				cleaningFinishedEvent(this, args);
		}
		#endregion
		#region Event CleaningError
		public delegate void CleaningErrorEventHandler(object sender, CleanerErrorEventArgs args);
		/// <summary>
		/// Source of events for BaseCleaner
		/// </summary>
		private void OnBaseCleaningError(object sender, CleanerErrorEventArgs args)
		{
			// Set before hiding and notifying, so a subscriber reading HadError already sees true.
			this.hadError = true;
			if (this.Visible)
			{
				MethodInvoker hide = new MethodInvoker(this.Hide);
				this.Invoke(hide);
			}
			if (cleaningErrorEvent != null) 
				cleaningErrorEvent(this, args);
		}
		#endregion
		#endregion
		#region Public methods
		#region Execute()
		/// <summary>
		/// Запуск процесса очистки.
		/// </summary>
		public void Execute(int logDays, int salesDays, IMPDataBase sourceBase, ArrayList forceDelDirs)
		{
			// Flags and texts are reset on each call so the same form can run several cleanings in
			// turn.
			btnAbort.Visible	= true;
			hadError			= false;
			isTerminated		= false;
			// Forced messages
			ctlMessage.Text		= CultureStrings.CleaningProgress;
			btnAbort.Text		= CultureStrings.AbortButtonName;
			dbCleaner.Start(logDays, salesDays, sourceBase, forceDelDirs);
		}
		#endregion
		#region Abort()
		/// <summary>
		/// Does nothing if the cleaner is idle; otherwise it marks the run terminated before asking
		/// the cleaner to stop.
		/// </summary>
		public void Abort()
		{
			if(dbCleaner.IsRunning) 
			{
				isTerminated = true;
				// уведомить cleaner об остановке операции
				dbCleaner.Stop();
			}
		}
		#endregion
		#region HadError property
		public bool HadError
		{
			get { return hadError; }
		}
		#endregion
		#region Terminated property
		public bool Terminated
		{
			get { return isTerminated; }
		}
		#endregion
		#region Show()
		/// <summary>
		/// Detaches any previous owner, then centres the form over the new one; e.g. owner Left 100
		/// and Right 500 give centre 300, and a width of 367 gives cx = 300 - 183 = 117.
		/// </summary>
		public void Show(Form ownerForm)
		{
			Owner = null;
			Owner = ownerForm;
			if (ownerForm != null)
			{
				int cx = (ownerForm.Left + ownerForm.Right)/2 - this.Width/2;
				int cy = (ownerForm.Top + ownerForm.Bottom)/2 - this.Height/2;
				this.Location = new System.Drawing.Point(cx, cy);
			}
			this.Show();
			this.Activate();
		}
		#endregion
		#region Exit()
		/// <summary>
		/// closeWindow must be set before Close, otherwise FormClosing would cancel a
		/// user-initiated close; Unregister detaches the form from the cleaner's events first.
		/// </summary>
		public void Exit()
		{
			this.closeWindow = true;
			Unregister();
			Close();
		}
		#endregion
		#region IsRunning
		/// <summary>
		/// Признак выполнения очистки объектом DBCleaner.
		/// </summary>
		public bool IsRunning
		{
			get { return dbCleaner.IsRunning; }
		}
		#endregion
		#endregion
		#region Private methods
		/// <summary>
		/// Restores the stored state when the form is shown; the stored position is clamped, e.g.
		/// value 120 with maximum 100 shows 100.
		/// </summary>
		private void CleanerProgressForm_VisibleChanged(object sender, System.EventArgs e)
		{
			if (this.Visible) 
			{
				progressBar.Visible	= infoData.showProgressBar;
				progressBar.Step	= infoData.step;
				progressBar.Maximum = infoData.maxValue;
				if (infoData.value > infoData.maxValue)
					progressBar.Value	= infoData.maxValue;
				else
					progressBar.Value	= infoData.value;
				ctlMessage.Text		= infoData.infoMsg;
			}
		}

		/// <summary>
		/// Requests a stop, then polls every 100 ms, with DoEvents letting queued UI messages,
		/// including pending Invoke calls from the cleaner's handlers, run while it waits; after
		/// that it hides the form and raises CleaningAborted.
		/// </summary>
		private void btnAbort_Click(object sender, System.EventArgs e)
		{
			dbCleaner.AsyncStop();
			while (dbCleaner.IsRunning)
			{
				isTerminated = true;
				this.btnAbort.Visible = false;
				Application.DoEvents();
				System.Threading.Thread.Sleep(100);
			}
			this.Hide();
			SendCleaningAbortedMsg();
		}
		/// <summary>
		/// this is called when the close button is clicked
		/// prevents the user from closing the form
		/// </summary>
		private void CleanerProgressForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closes requested through Exit or by Windows shutdown always proceed; of the
			// remaining reasons, only a user close is cancelled.
			if (this.closeWindow
				|| e.CloseReason == CloseReason.WindowsShutDown)
				return;
			if (e.CloseReason == CloseReason.UserClosing)
				e.Cancel = true;
		}
		#endregion
		#region Private members
		/// <summary>
		/// Set by Abort and the abort button, cleared by Execute, exposed through Terminated.
		/// </summary>
		bool isTerminated;
		InfoData infoData;
		bool closeWindow;
		#endregion
	}
}
