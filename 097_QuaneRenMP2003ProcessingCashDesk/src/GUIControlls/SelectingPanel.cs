/*
 * Provides a panel that can be marked as selected and that funnels mouse input from itself and its
 * children into its own events. Setting IsSelect shows or hides the selection picture on the left,
 * switches plain Label children between bold and regular, and raises SelectModeChanged. A
 * mouse-down or double-click on the panel or on any direct child is re-raised as
 * SelectPanelMouseDown or SelectPanelDoubleClick, so an owner subscribes once rather than once per
 * child. Neighbour panels for up, down, left and right can be stored and read through properties.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
	public class SelectingPanel: Panel
    {
        /// <summary>
        /// Backing field for IsSelect; write it through the property so that the picture, the fonts
        /// and SelectModeChanged stay in step.
        /// </summary>
        private bool isSelect;
        protected Panel pnlPicture;
        protected PictureBox selectPicture;
        /// <summary>
        /// Neighbour panels are only stored and exposed through properties; no code in this class
        /// moves the selection to them.
        /// </summary>
        private SelectingPanel upPanel, leftPanel, downPanel;
		/// <summary>
		/// rightPanel is protected rather than private, so subclasses can reach it directly.
		/// </summary>
		protected SelectingPanel rightPanel;

        // Определяем новый тип события (обработчик события)
        public delegate void SelectPanelMouseDownEventHandler(object sender, EventArgs e);
        // Объявляем само событие
        public event SelectPanelMouseDownEventHandler SelectPanelMouseDown;

        // Генерируем событие
        /// <summary>
        /// Заявить о том, что клавиатура или тач панель были нажаты
        /// </summary>
        protected virtual void OnSelectPanelMouseDown()
        {
            // Если есть хотя бы один обработчик
            if (SelectPanelMouseDown != null)
            {
                // Сообщить всем о наступлении события
                SelectPanelMouseDown(this, EventArgs.Empty);
            }
        }

        // Определяем новый тип события (обработчик события)
        public delegate void SelectPanelDoubleClickEventHandler(object sender, EventArgs e);
        // Объявляем само событие
        public event SelectPanelDoubleClickEventHandler SelectPanelDoubleClick;

        // Генерируем событие
        /// <summary>
        /// Сгенерировать событие SelectPanelDoubleClick
        /// </summary>
        protected virtual void OnSelectPanelDoubleClick()
        {
            // Если есть хотя бы один обработчик
            if (SelectPanelDoubleClick != null)
            {
                // Сообщить всем о наступлении события
                SelectPanelDoubleClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Сгенерировать событие SelectModeChanged
        /// </summary>
        protected virtual void OnSelectModeChanged()
        {
            // Если есть хотя бы один обработчик
            if (SelectModeChanged != null)
            {
                // Сообщить всем о наступлении события
                SelectModeChanged(this, EventArgs.Empty);
            }
        }

        // Объявляем событие
        /// <summary>
        /// Событие, когда меняется состояние выделенности панели
        /// </summary>
        public event EventHandler SelectModeChanged;


        
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectingPanel));
			this.pnlPicture = new System.Windows.Forms.Panel();
			this.selectPicture = new System.Windows.Forms.PictureBox();
			this.pnlPicture.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.selectPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlPicture
			// 
			this.pnlPicture.Controls.Add(this.selectPicture);
			this.pnlPicture.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlPicture.Location = new System.Drawing.Point(0, 0);
			this.pnlPicture.Name = "pnlPicture";
			this.pnlPicture.Size = new System.Drawing.Size(62, 62);
			this.pnlPicture.TabIndex = 0;
			// 
			// selectPicture
			// 
			this.selectPicture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.selectPicture.Image = ((System.Drawing.Image)(resources.GetObject("selectPicture.Image")));
			this.selectPicture.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.selectPicture.Location = new System.Drawing.Point(0, 0);
			this.selectPicture.Name = "selectPicture";
			this.selectPicture.Size = new System.Drawing.Size(62, 62);
			this.selectPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.selectPicture.TabIndex = 16;
			this.selectPicture.TabStop = false;
			// 
			// SelectingPanel
			// 
			this.Controls.Add(this.pnlPicture);
			this.Name = "SelectingPanel";
			this.Size = new System.Drawing.Size(431, 62);
			this.pnlPicture.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.selectPicture)).EndInit();
			this.ResumeLayout(false);

		}


		public SelectingPanel()
            :
            base()
        {
			InitializeComponent();			
            // Setting false through the property hides the selection picture from the start;
            // SelectModeChanged also fires here, before any outside handler can be attached.
            IsSelect = false;
            MouseDown += new MouseEventHandler(SelectingPanel_MouseDown);
            DoubleClick += new EventHandler(SelectingPanel_DoubleClick);
            // Children added later, including those a subclass's InitializeComponent adds after
            // this constructor, are wired to the same mouse handlers in
            // SelectingPanel_ControlAdded.
            ControlAdded += new ControlEventHandler(SelectingPanel_ControlAdded);
            
            // pnlPicture was added by InitializeComponent before the ControlAdded handler existed,
            // so existing children are wired here. Only direct children are hooked, so controls
            // nested inside them, such as selectPicture, raise nothing.
            foreach (Control control in Controls)
            {
                control.MouseDown += new MouseEventHandler(control_MouseDown);
                control.DoubleClick += new EventHandler(control_DoubleClick);
            }
            
        }

        void control_DoubleClick(object sender, EventArgs e)
        {
            OnSelectPanelDoubleClick();
        }

        void SelectingPanel_DoubleClick(object sender, EventArgs e)
        {
            OnSelectPanelDoubleClick();
        }

        /// <summary>
        /// Routes the new child's mouse-down and double-click into this panel's own events.
        /// </summary>
        void SelectingPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            e.Control.MouseDown += new MouseEventHandler(control_MouseDown);
            e.Control.DoubleClick += new EventHandler(control_DoubleClick);
        }

        private void control_MouseDown(object sender, MouseEventArgs e)
        {
            OnSelectPanelMouseDown();
        }

        private void SelectingPanel_MouseDown(object sender, MouseEventArgs e)
        {
            OnSelectPanelMouseDown();
        }

        /// <summary>
        /// Создать панель с указанием, какие панели будут выделяться при 
        /// нажатии клавиц куросора
        /// </summary>
        /// <param name="upPanel">Выделяется при нажатии клавиши ввер</param>
        /// <param name="downPanel">Выделяется при нажатии клавиши вниз</param>
        /// <param name="leftPanel">Выделяется при нажатии клавиши влевно</param>
        /// <param name="rightPanel">Выделяется при нажатии клавиши вправо</param>
        public SelectingPanel(SelectingPanel upPanel, SelectingPanel downPanel, SelectingPanel leftPanel,
            SelectingPanel rightPanel): this()
        {
            // These references only record the neighbours; the chained this() constructor has
            // already built the panel and wired its events.
            this.upPanel = upPanel;
            this.leftPanel = leftPanel;
            this.downPanel = downPanel;
            this.rightPanel = rightPanel;
        }

        
        public bool IsSelect
        {
            get 
            { 
                return isSelect; 
            }
            set 
            { 
                isSelect = value;
                selectPicture.Visible = isSelect;
                // Raised on every assignment, even when the value does not change.
                this.OnSelectModeChanged();
                foreach (Control ctrl in this.Controls)
                {
                    // The exact type test skips Label subclasses, and only direct children are
                    // checked, so only plain Label controls change weight; each change builds a
                    // new Font from the control's current one.
                    if (ctrl.GetType() == typeof(Label))
                    {
                        ctrl.Font = new Font(ctrl.Font, isSelect ? FontStyle.Bold : FontStyle.Regular);
                    }
                }

            }
        }

        public SelectingPanel UpPanel
        {
            get { return upPanel; }
            set { upPanel = value; }
        }
        public SelectingPanel LeftPanel
        {
            get { return leftPanel; }
            set { leftPanel = value; }
        }

        public SelectingPanel DownPanel
        {
            get { return downPanel; }
            set { downPanel = value; }
        }
        public SelectingPanel RightPanel
        {
            get { return rightPanel; }
            set { rightPanel = value; }
        }

        
    }
}
