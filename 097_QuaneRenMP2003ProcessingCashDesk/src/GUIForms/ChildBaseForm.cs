/*
 * Runs a child window that stacks on top of an owner form in a chain of nested forms. ChildShow
 * takes the owner's MPFormInfo and sets this form's size, position, owner link and nesting level.
 * It then raises ChildShowed, shows the window and fits the top button panel to its visible
 * buttons. ChildHide undoes this in reverse: it hides any nested child first, releases fast keys,
 * hands focus back to the owner, raises ChildHided, unlinks from the owner and closes. In
 * full-screen mode the caption strip is not taken out of the area offered to a child form.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Entities;
using PCashDeskControllers;
using PCashDeskGlobals;
using PCashDeskSys;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using CommonUnits;

#endregion

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms
{
    /// <summary>
    /// Базовый класс допочерняя форма пользователя.
    /// </summary>
    /// <typeparam name="TController">Контроллер формы</typeparam>
    /// <typeparam name="TPresenter">Презентер формы</typeparam>
    public partial class ChildBaseForm<TController, TPresenter> : 
        PCashDeskBaseForm<TController, TPresenter> 
            where TController : GuiController<TPresenter>
            where TPresenter : IGuiPresenter
    {
        #region Event HandleRes

        /// <summary>
        /// Holds the ChildHided subscribers; the explicit add and remove only combine delegates
        /// here, and OnChildHided invokes them.
        /// </summary>
        private EventHandler<EventArgs> _childhided;
        /// <summary>
        /// Событие вызывается при скрытии формы.
        /// </summary>
        [Category("CashDesk")]
        [Description("Событие вызывается при скрытии формы.")]
        public event EventHandler<EventArgs> ChildHided
        {
            add { _childhided += value; }
            remove { _childhided -= value; }
        }

        /// <summary>
        /// Holds the ChildShowed subscribers, which OnChildShowed invokes.
        /// </summary>
        private EventHandler<EventArgs> _childshowed;
        /// <summary>
        /// Событие вызывается при показе формы.
        /// </summary>
        [Category("CashDesk")]
        [Description("Событие вызывается при показе формы.")]
        public event EventHandler<EventArgs> ChildShowed
        {
            add { _childshowed += value; }
            remove { _childshowed -= value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ChildBaseForm()
        {
            // Must run before the image is assigned, because InitializeComponent creates
            // levelIcon.
            InitializeComponent();
            levelIcon.Image = PictureResources.LevelImage;
        }

        #endregion

        #region Virtual methods

        /// <summary>
        /// Инициализация формы.
        /// </summary>
        protected override void InitView()
        {
            base.InitView();
            // The caption text and icon come from the controller's info, so Controller must
            // already be set when InitView runs.
            captionLabel.Text = this.Controller.ControllerInfo.Name;
            formIcon.Image = this.Controller.ControllerInfo.SmallPicture;
        }

        /// <summary>
        /// Инициализация дочерней формы после её показа
        /// </summary>
        /// <param name="info">Информация формы</param>
        protected virtual void InitAfterChildShow(MPFormInfo info)
        {
            this.Size = info.ChildSize;
            this.Location = info.ChildLocation;
            this.Owner = (Form)info.Owner;
            // Each child sits one level deeper than its owner. The level icon widens with depth:
            // at a height of 33, level 2 gives a width of 66, while full-screen keeps it a 33 by
            // 33 square.
            this.CurrentLevel = info.Level + 1;
            this.OwnerForm = info.Owner;
            this.IsTopForm = true;

            // если установлен режим полноэкранного отображения
            if (Profile.Parameters[CashPvg.FullScreen])
                levelIcon.Size = new Size(levelIcon.Size.Height, levelIcon.Size.Height);
            else
                levelIcon.Size = new Size(levelIcon.Size.Height * CurrentLevel, levelIcon.Size.Height);
            // для этой формы хозяин указывает на дочернюю форму (этой формы)
            this.OwnerForm.ChildForm = this;

            // вызов событий
            OnChildShowed();
        }

        /// <summary>
        /// Размер дочерней формы.
        /// </summary>
        protected override Size ChildSize
        {
            get
            {
                // Outside full-screen, the caption strip plus 1 pixel is removed; an 800 by 600
                // form with a 33-pixel caption offers 800 by 566.
                if (Profile.Parameters[CashPvg.FullScreen])
                    return new Size(this.Width, this.Height);
                else
                    return new Size(this.Width, this.Height - this.captionPanel.Height - 1);
            }
        }

        /// <summary>
        /// Местоположение дочерней формы.
        /// </summary>
        protected override Point ChildLocation
        {
            get
            {
                // Matches ChildSize: outside full-screen, a child starts 34 pixels below this
                // form's top when the caption is 33 high.
                if (Profile.Parameters[CashPvg.FullScreen])
                    return new Point(0, Location.Y);
                else
                    return new Point(0, Location.Y + this.captionPanel.Height + 1);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Оторбражение дочерней формы.
        /// </summary>
        /// <param name="info">Информация формы</param>
        public override void ChildShow(MPFormInfo info)
        {
            // Size, owner and level are set before Show, so the window first appears in place.
            // ChildShowed therefore fires before the form is visible.
            InitAfterChildShow(info);
            
            Show();

            // Measured after Show because Control.Visible reports false while the form is hidden.
            // For example, two visible buttons 40 pixels wide give a width of 80.
            int topBtnPnlWidth = 0;
            foreach (Control ctrl in this.topButtonPanel.Controls)
                if (ctrl.Visible)
                    topBtnPnlWidth += ctrl.Width;
            this.topButtonPanel.Width = topBtnPnlWidth;
        }

        /// <summary>
        /// Скрытие дочерней формы.
        /// </summary>
        public override void ChildHide()
        {
            isHiding = true;
            OnFastKeyLeave(this, Profile.FastKeys[FastKeys.ShowMenu]);
            // Nested children are hidden first, so the whole chain above this form closes from the
            // top down.
            if (childForm != null)
                childForm.ChildHide();

            this.IsTopForm = false;
            UnRegisterFastKeys();

            // The owner is activated before this form hides, so focus returns to it.
            if (OwnerForm != null)
                OwnerForm.Activate();

            this.Hide();

            // Raised while OwnerForm is still set, so handlers can still reach the owner.
            OnChildHided();
            if (OwnerForm != null)
            {
                // Clears both links so the owner no longer treats this form as its child or owned
                // form.
                OwnerForm.ChildForm = null;
                OwnerForm.RemoveOwnedForm(this);
                OwnerForm = null;
            }
            isHiding = false;

            this.Close();
        }
        
        #endregion

        #region Protected Events

        /// <summary>
        /// Событие при скрытии формы.
        /// </summary>
        protected virtual void OnChildHided()
        {
            // Without subscribers the field is null, and raising the event does nothing.
            if (_childhided != null)
                _childhided(this, EventArgs.Empty);
        }

        /// <summary>
        /// Событие при показе формы.
        /// </summary>
        protected virtual void OnChildShowed()
        {
            if (_childshowed != null)
                _childshowed(this, EventArgs.Empty);
        }

        #endregion
    }
}
