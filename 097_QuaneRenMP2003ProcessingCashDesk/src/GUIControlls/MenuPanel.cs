using System;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
	// <summary>
	// Панель меню
	// </summary>
	public class MenuPanel : Panel
	{
		// <summary>
		// Список контроллеров меню
		// </summary>
		IGuiController[] menuControllers;
		// <summary>
		// Размер кнoпки
		// </summary>
		int buttonHeight = 80;
		// <summary>
		// Pазмер панелей
		// </summary>
		int buttonPanelHeight = 15;

		// <summary>
		// Пустая панель над кнопками
		// </summary>
		Panel topPanel;

		public MenuPanel()
		{
			topPanel = new Panel();
			topPanel.Dock = DockStyle.Top;
			Resize += new EventHandler(MenuPanel_Resize);
		}
		// <summary>
		// Изменение рaзмера панели
		// </summary>
		private void MenuPanel_Resize(object sender, EventArgs e)
		{
			ResizeTopPanel();
		}
		// <summary>
		// Список контроллеров меню
		// </summary>
		public IGuiController[] MenuControllers
		{
			get
			{
				return menuControllers;
			}
			set
			{
				menuControllers = value;
				// Очистка панели
				Controls.Clear();
				// With null no buttons are built and the top spacer is not re-added, leaving the
				// panel empty.
				if (menuControllers != null)
				{
					// работа c панелью
					SuspendLayout();
					// Добавление контрoллера
					foreach (IGuiController controller in menuControllers)
					{
						AddController(controller);
					}
					// Добавление верхней панели
					Controls.Add(topPanel);
					// Run after the spacer is added because the height uses the current child
					// count.
					ResizeTopPanel();
					ResumeLayout(false);
				}
			}
		}
		// <summary>
		// Обработка нажатия быстрой клавиши
		// </summary>
		// <param name="e"></param>
		public void OnFastKeyPressed(FastKeyPressedEventArgs e)
		{
			// Every controller with a matching key runs, not just the first; menuControllers must
			// be set before this is called.
			foreach (IGuiController controll in menuControllers)
			{
				if (controll.ControllerInfo.FastKey != null)
					if (controll.ControllerInfo.FastKey.Key == e.Key)
					{
						// Marks the key as handled so the caller can stop further processing.
						e.IsCommit = true;
						// Запуск
						RunAction(controll);
					}
			}
		}
		// <summary>
		// Изменение верхней панели
		// </summary>
		private void ResizeTopPanel()
		{
			// Вычисление верхней панели
			int topPanelHeight = (Height - (buttonHeight + buttonPanelHeight) * (Controls.Count - 1) / 2) / 2;
			// Проверка не меньше 0
			if (topPanelHeight < 0) topPanelHeight = 0;
			// Переустановка размера
			topPanel.Size = new Size(0, topPanelHeight);
		}
		// <summary>
		// Добавление контроллера
		// </summary>
		// <param name="controller"></param>
		private void AddController(IGuiController controller)
		{
			// Кнопка
			FlatButton button = new FlatButton();
			// Панель
			Panel panel = new Panel();
			panel.Dock = DockStyle.Top;
			panel.Size = new Size(0, buttonPanelHeight);
			// Установка свoйств
			button.TextAlign = ContentAlignment.BottomCenter;
			button.ImageAlign = ContentAlignment.TopCenter;
			button.Size = new Size(0, buttonHeight);
			button.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(204)));
			// Текст
			button.Text = controller.ControllerInfo.Name;
			// Изображение
			button.Image = controller.ControllerInfo.Picture;
			// Докинг
			button.Dock = DockStyle.Top;
			// Быстрая клавиша 
			if (controller.ControllerInfo.FastKey != null)
				if (TopLevelControl is BaseView)
					((BaseView)TopLevelControl).InitFastButton(button, controller.ControllerInfo.FastKey.FastKeyValue, false, false, true, true);
			// Тег
			button.Tag = controller;
			// Обработка события MouseClick
			button.MouseClick += new MouseEventHandler(button_MouseClick);
			// доабвление на панель
			Controls.Add(button);
			// Index 0 with top docking puts each new pair below the earlier ones, so buttons
			// appear in array order with a spacer above each.
			Controls.SetChildIndex(button, 0);
			Controls.Add(panel);
			Controls.SetChildIndex(panel, 0);
		}
		// <summary>
		// Нажатие на кнопку
		// </summary>
		private void button_MouseClick(object sender, MouseEventArgs e)
		{
			FlatButton button = sender as FlatButton;
			// Определение контроллерра
			if (button != null)
			{
				IGuiController cont = button.Tag as IGuiController;
				if (cont != null)
					// Запуск
					RunAction(cont);
			}
		}
		// <summary>
		// Выполнить действие
		// </summary>
		// <param name="controller"></param>
		private void RunAction(IGuiController controller)
		{
			// запуск
			controller.Show();
		}
	}
}
