// The base of the cash desk's screens (the cash desk GUI assembly is not in the sources): written from
// what the 099 screens use: the caption, bottom and info panels, the domain and device services, and the
// fast keys that a form registers and receives in FastKeyPressed.
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;

using CashProfile = QuaneRen.MP2003.CashDesk.Globals.CashProfile;
using FastKey = QuaneRen.MP2003.CashDesk.Globals.CashProfile.FastKey;

#endregion

namespace QuaneRen.MP2003.CashDesk.CashDeskGUI
{
	/// <summary>
	/// Аргументы нажатия быстрой клавиши.
	/// </summary>
	public class FastKeyPressedEventArgs : EventArgs
	{
		public FastKeyPressedEventArgs(Keys key)
		{
			this.Key = key;
		}

		/// <summary>
		/// Нажатая клавиша.
		/// </summary>
		public Keys Key { get; private set; }

		/// <summary>
		/// Клавиша обработана формой.
		/// </summary>
		public bool IsCommit { get; set; }
	}

	/// <summary>
	/// Базовая форма кассы.
	/// </summary>
	public class CashDeskBaseForm : Form
	{
		public delegate void FastKeyPressedEventHandler(object sender, FastKeyPressedEventArgs e);

		/// <summary>
		/// Событие вызывается при нажатии зарегистрированной быстрой клавиши.
		/// </summary>
		public event FastKeyPressedEventHandler FastKeyPressed;

		public delegate void FormActivatedEventHandler(object sender, EventArgs e);
		public delegate void FormDeactivatedEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Событие вызывается, когда форма становится активной.
		/// </summary>
		public event FormActivatedEventHandler FormActivated;

		/// <summary>
		/// Событие вызывается, когда форма перестаёт быть активной.
		/// </summary>
		public event FormDeactivatedEventHandler FormDeactivated;

		protected Panel captionPanel;
		protected Panel topButtonPanel;
		protected Panel rightIndentPanel;
		protected Panel bottomPanel;
		protected Panel infoPanel;

		protected CashDeskDomainService domainService;
		protected DeviceManager deviceManager;

		private readonly List<FastKey> fastKeys = new List<FastKey>();
		private readonly List<FastKey> currentFastKeys = new List<FastKey>();
		private readonly Dictionary<FastKey, FlatButton> fastButtons = new Dictionary<FastKey, FlatButton>();

		public CashDeskBaseForm()
		{
			domainService = CashDeskDomainService.GetUniqueInstance();
			deviceManager = DeviceManager.GetUniqueInstance();

			captionPanel = new Panel();
			topButtonPanel = new Panel();
			rightIndentPanel = new Panel();
			bottomPanel = new Panel();
			infoPanel = new Panel();
			SuspendLayout();
			captionPanel.Dock = DockStyle.Top;
			captionPanel.Height = 33;
			captionPanel.Name = "captionPanel";
			topButtonPanel.Dock = DockStyle.Right;
			topButtonPanel.Width = 0;
			topButtonPanel.Name = "topButtonPanel";
			rightIndentPanel.Dock = DockStyle.Right;
			rightIndentPanel.Width = 0;
			rightIndentPanel.Name = "rightIndentPanel";
			captionPanel.Controls.Add(topButtonPanel);
			captionPanel.Controls.Add(rightIndentPanel);
			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Height = 1;
			bottomPanel.BackColor = Color.Black;
			bottomPanel.Name = "bottomPanel";
			infoPanel.Dock = DockStyle.Bottom;
			infoPanel.Height = 40;
			infoPanel.Name = "infoPanel";
			Controls.Add(bottomPanel);
			Controls.Add(infoPanel);
			Controls.Add(captionPanel);
			BackColor = Color.FromArgb(208, 208, 201);
			ClientSize = new Size(800, 600);
			FormBorderStyle = FormBorderStyle.None;
			KeyPreview = true;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ResumeLayout(false);
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			if (FormActivated != null)
				FormActivated(this, e);
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			if (FormDeactivated != null)
				FormDeactivated(this, e);
		}

		#region Fast keys

		/// <summary>
		/// Назначает кнопке быструю клавишу: текст кнопки - клавиша и описание.
		/// </summary>
		public void InitFastButton(FlatButton button, FastKey fastKey, bool permanent, bool resize,
			bool addDescription, bool addShortDescription)
		{
			fastButtons[fastKey] = button;
			button.Tag = fastKey;
			button.Text = "";
			if (addShortDescription)
				button.Text = fastKey.ShortDescription;
			if (addDescription && addShortDescription)
				button.Text = button.Text + " - ";
			if (addDescription)
				button.Text = button.Text + fastKey.Description;
			if (resize)
			{
				Size sz = TextRenderer.MeasureText(button.Text, button.Font);
				button.Width = button.Height + sz.Width + 6;
			}
			InitFastKey(fastKey);
		}

		public void InitFastButton(FlatButton button, FastKey fastKey, bool permanent, bool resize)
		{
			InitFastButton(button, fastKey, permanent, resize, true, true);
		}

		public void InitFastButton(FlatButton button, FastKeys fastKey, bool permanent, bool resize,
			bool addDescription, bool addShortDescription)
		{
			InitFastButton(button, CashProfile.GetUniqueInstance().CashFastKeys[fastKey], permanent, resize,
				addDescription, addShortDescription);
		}

		public void InitFastButton(FlatButton button, FastKeys fastKey, bool permanent, bool resize)
		{
			InitFastButton(button, fastKey, permanent, resize, true, true);
		}

		/// <summary>
		/// Назначает форме быструю клавишу без кнопки.
		/// </summary>
		public void InitFastButton(FastKeys fastKey, bool permanent)
		{
			InitFastKey(CashProfile.GetUniqueInstance().CashFastKeys[fastKey]);
		}

		private void InitFastKey(FastKey fastKey)
		{
			if (!fastKeys.Contains(fastKey))
				fastKeys.Add(fastKey);
		}

		/// <summary>
		/// Регистрирует назначенные быстрые клавиши: форма принимает их, их кнопки доступны.
		/// </summary>
		protected void RegisterFastKeys()
		{
			currentFastKeys.Clear();
			currentFastKeys.AddRange(fastKeys);
			foreach (FastKey fk in currentFastKeys)
			{
				FlatButton button;
				if (fastButtons.TryGetValue(fk, out button))
					button.Enabled = true;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			foreach (FastKey fk in currentFastKeys)
			{
				if (fk.Key == e.KeyCode)
				{
					e.Handled = OnFastKeyPressed(e.KeyCode);
					return;
				}
			}
		}

		protected virtual bool OnFastKeyPressed(Keys key)
		{
			FastKeyPressedEventArgs e = new FastKeyPressedEventArgs(key);
			if (FastKeyPressed != null)
				FastKeyPressed(this, e);
			return e.IsCommit;
		}

		#endregion
	}
}
