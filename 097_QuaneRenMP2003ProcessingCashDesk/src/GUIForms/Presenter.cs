using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.CommonUnits.PresenterManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms
{
    /// <summary>
    /// Base for presenters bound to one controller and one main window; owns at most one wait
    /// message at a time, replacing any previous one.
    /// </summary>
    public abstract class Presenter<TController, TPresenter> 
        where TController : Controller<TPresenter>
        where TPresenter : IPresenter
    {
        TController controller;
        /// <summary>Данный MainForm, с которым работает данный конкретный Presenter</summary>
        MainFormView mainForm;
        /// <summary>Форма с сообщением о подождить</summary>
        WaitForm waitForm;
        /// <summary>Событие, информирующее о том, что форма успешно загружена</summary>
        AutoResetEvent waitFormLoadEvent;
        /// <summary>Текущий текст сообщения о подождить</summary>
        string waitText;

        /// <summary>Конструктор класа</summary>
        /// <param name="mainForm">MainForm, с который работает этот Presenter</param>
        /// <param name="controller">Контроллер, к которому привязан данный Presneter. 
        ///  Каждый конкретный Presenter работает со своим конкретным Контроллером.</param>
        public Presenter(MainFormView mainForm, TController controller)
        {
            this.mainForm = mainForm;
            this.controller = controller;
        }

        /// <summary>
        /// Данный MainForm, с которым работает данный конкретный Presenter
        /// </summary>
        public MainFormView MainForm
        {
            get { return mainForm; }
        }

        /// <summary>Показать сообщение о "подождите" (блокирует уввод/вывод)</summary>
        /// <param name="message">Текст сообщения</param>
        public virtual void ShowWait(string message)
        {
            // Закрыть старое сообщение о подождите, если оно есть.
            if (waitForm != null) HideWait();

            // Создать новое сообщение о подождите.
            waitForm = new WaitForm();
            // The profile comes from the controller, so the controller must be set before a wait
            // message is shown.
            waitForm.Profile = this.Profile;
            waitForm.Load += WaitForm_Load;
            waitForm.Execute(message);
        }

        /// <summary>
        /// Показать сообщение о "подождите" (блокирует уввод/вывод) в параллельном потоке 
        /// и ждёт пока сообщение загрузится.
        /// </summary>
        /// <param name="message">Текст сообщения</param>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public virtual void ShowWaitAsync(string message)
        {
            // A fresh event per call; it is only signalled by the Load handler of the form created
            // on the worker thread.
            // Close the previous message here, while this thread holds the lock.
            if (waitForm != null) HideWait();
            waitFormLoadEvent = new AutoResetEvent(false);
            MethodInvoker method = () => { ShowWait(message); };
            // ShowWait runs on a thread-pool thread because the wait form's Execute is expected to
            // block that thread while the message is on screen.
            method.BeginInvoke(null, null);
            // Blocks until the form has loaded; if the form never raises Load, this call never
            // returns. Synchronized, so concurrent callers queue here.
            waitFormLoadEvent.WaitOne();
        }

        void WaitForm_Load(object sender, EventArgs e)
        {
            // Сообщить об успешном создании формы.
            if (waitFormLoadEvent != null)
            {
                // Wakes the caller waiting in ShowWaitAsync or ShowWait(message, method).
                waitFormLoadEvent.Set();
            }
        }

        /// <summary>Скрыть сообщение о "подождите"</summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public virtual void HideWait()
        {
            if (waitForm != null)
            {
                // Closing is marshalled to the form's own thread, since it was created on a
                // different thread from the caller.
                waitForm.CloseInTheViewThread();
                waitForm = null;
            }
        }

        /// <summary>Изменить текст текущего сообщения о "подождите"</summary>
        /// <param name="message">Текст сообщения</param>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public virtual void SetWaitText(string message)
        {
            // Without a visible wait form the text is not stored, so WaitText keeps its old value.
            if (waitForm != null)
            {
                waitText = message;
                waitForm.Message = message;
            }
        }

        /// <summary>Текст сообщения о "подождите"</summary>
        public virtual string WaitText
        {
            get { return waitText; }
            set { SetWaitText(value); }
        }

        /// <summary>Показать сообщение о "подождите" (блокирует уввод/вывод), 
        /// выполняет полезную роботу в то время пока идет показ сообщения 
        /// о "подождите" и убирает сообщение после завершения метода.</summary>
        /// <param name="message">Текст сообщения</param>
        /// <param name="method">Метод, который следует исполнять пока идет показ
        /// сообщения о "подождите"</param>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public virtual void ShowWait(string message, WaitMethodInvoker method)
        {
            // Если сообщение уже отображается - обновляем сообщение.
            if (waitForm == null)
            {
                // Only the outermost call creates the form; nested calls reuse it and just change
                // its text.
                waitFormLoadEvent = new AutoResetEvent(false);
                MethodInvoker waitFormInvoker = () => { ShowWait(message); };
                waitFormInvoker.BeginInvoke(null, null);
                waitFormLoadEvent.WaitOne();
                try
                {
                    // Work runs on the calling thread while the message is shown on its own
                    // thread.
                    method();
                }
                finally
                {
                    // Cleared before hiding, so a later Load from another form will not signal
                    // this stale event.
                    waitFormLoadEvent = null;
                    // Runs even when the work throws, so the message never stays up after a
                    // failure.
                    HideWait();
                }
            }
            else
            {
                SetWaitText(message);
                // In the nested case the form is left open; the outer call hides it when its own
                // work ends.
                method();
            }
        }

        /// <summary>
        /// Сервис сообщений для коректного отображения текста
        /// </summary>
        public virtual IMessageService MessageService
        {
            get
            {
                // A new message form on every read, falling back to the default profile when the
                // controller has none.
                return new MessageForm()
                {
                    Profile = this.Profile != null ? this.Profile : PCashProfile.GetDefaultProfile()
                };
            }
        }

        [Controller]
        public TController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        /// <summary>
        /// Профиль кассы
        /// </summary>
        protected PCashProfile Profile
        {
            // Throws if Controller has been set to null.
            get { return Controller.Profile; }
        }
    }
}
