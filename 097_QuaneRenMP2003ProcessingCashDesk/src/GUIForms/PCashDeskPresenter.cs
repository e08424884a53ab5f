using System;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms
{
    /// <summary>
    /// Adds one view of type TForm, shown as a child of the main window, with a modal variant built
    /// on a polling loop.
    /// </summary>
    public abstract class PCashDeskPresenter<TController, TPresenter, TForm> : Presenter<TController, TPresenter>
        where TController : GuiController<TPresenter>
        where TPresenter : IGuiPresenter
        where TForm : PCashDeskBaseForm<TController, TPresenter>, new()
    {
        /// <summary>Данный контроллер (для внутреннего пользования)</summary>
        TController controller;
        /// <summary>Представление для изменения объекта</summary>
        TForm view;
        /// <summary>Признак отображения представлений в модальном режиме</summary>
        bool viewShowed = false;

        /// <summary>
        /// Конструктор класа
        /// </summary>
        /// <param name="mainForm">MainForm, с который работает этот Presenter</param>
        /// <param name="controller">Контроллер, к которому привязан данный Presneter. 
        /// Каждый конкретный Presenter работает со своим конкретным Контроллером.</param>
        public PCashDeskPresenter(MainFormView mainForm, TController controller)
            : base(mainForm, controller)
        {
            // Kept as a separate copy; assigning the base Controller property later does not
            // change the controller handed to new views.
            this.controller = controller;
        }

        /// <summary>
        /// Представление, используемое этим Presenter
        /// </summary>
        public TForm View
        {
            get { return view; }
        }

        /// <summary>
        /// Показать представление для конкретного объекта
        /// </summary>
        public virtual void Show()
        {
            // Закрыть форму, если она ещё открыта
            if (view != null) Hide();

            // Создать и показать представление
            view = new TForm();
            // Controller and Load handler are attached before the view is shown, so ViewShowed
            // fires for the first load.
            view.Controller = controller;
            view.Load += new EventHandler(View_Load);
            view.DoOperationTheViewThread(
                delegate
                {
                    // Runs on the view's thread so the child is placed inside the main window's
                    // area.
                    view.ChildShow(this.MainForm.ChildInfo);
                }
            );
        }

        /// <summary>
        /// Метод вызова окна в модальном режиме
        /// </summary>
        public virtual void ShowModal()
        {
            this.Show();
            this.viewShowed = true;
            // Loop ends only when Hide clears the flag, which makes this call behave modally while
            // still pumping messages.
            while (this.viewShowed)
            {
                Application.DoEvents();
                // Pause between message pumps, about 50 passes a second, to avoid spinning the
                // CPU.
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Скрыть представление для конкретного объекта
        /// </summary>
        public virtual void Hide()
        {
            // Repeated Hide calls are harmless; only the first one acts.
            if (view == null) return;

            view.DoOperationTheViewThread(
                delegate
                {
                    view.ChildHide();
                }
            );

            view = null;
            // Releases any ShowModal loop waiting on this presenter.
            this.viewShowed = false;
        }

        /// <summary>
        /// Показать курсор мыши в представлении
        /// </summary>
        public void ShowCursor()
        {
            // Cursor.Show and Cursor.Hide act on a counter, so every hide needs a matching show.
            Cursor.Show();
        }

        /// <summary>
        /// Скрыть курсор мыши в представлении
        /// </summary>
        public void HideCursor()
        {
            Cursor.Hide();
        }

        /// <summary>
        /// Событие, информирующее о выводе представления на экран
        /// </summary>
        public event EventHandler ViewShowed;

        /// <summary>
        /// Механизм уведомления о выводе представления на экран
        /// </summary>
        protected virtual void OnViewShowed()
        {
            if (ViewShowed != null)
            {
                ViewShowed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Событие о том что представление загружено
        /// </summary>
        protected void View_Load(object sender, EventArgs e)
        {
            OnViewShowed();
        }
    }
}
